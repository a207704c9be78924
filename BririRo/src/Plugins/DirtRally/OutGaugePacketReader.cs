/*
 * Keeps the most recently parsed packet from a UDP receive loop that runs on a background thread.
 * Each datagram replaces OutGauge with a new object that callers can poll. The constructor starts
 * the loop. Stop aborts the thread and closes the socket, and Start can run again because Listen
 * builds its own socket. Every five seconds a timer checks Reset and, if it is set, clears it,
 * stops, waits one second and starts again.
 */
using System.Linq;
using System.Net.Sockets;
using System.Net;
using System.Threading;
using System.Diagnostics;

namespace BririRo.Plugins.DirtRally
{
    /// <summary>
    /// Listens on one UDP port on a background thread and keeps only the most recently parsed
    /// packet. OutGauge reads all zeros until the first datagram arrives.
    /// </summary>
    public class OutGaugePacketReader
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
            // The first timer callback fires after 5000 ms and then again every 5000 ms. Until
            // this call the timer is idle.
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
            // The loopback value is only the starting point: ReceiveFrom replaces remoteEP with
            // the sender of each datagram for RemoteIP.
            this.remoteEP = new IPEndPoint(IPAddress.Parse("127.0.0.1"), this.port);
            // The socket listens on every local IPv4 address at the configured port.
            EndPoint localEP = new IPEndPoint(IPAddress.Any, this.port);
            this.listener = new Socket(localEP.AddressFamily, SocketType.Dgram, ProtocolType.Udp);
            this.listener.ExclusiveAddressUse = false;
            this.listener.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            this.listener.Bind(localEP);
            byte[] buffer;
            while (true)
            {
                // A fresh zeroed array per datagram means bytes past a short datagram are 0, not
                // leftovers.
                buffer = new byte[1024];
                int bytes = this.listener.ReceiveFrom(buffer, SocketFlags.None, ref this.remoteEP);
                // Swapping in a whole new packet means a caller reading OutGauge gets values from
                // a single datagram.
                this.outGauge = new OutGaugePacket(buffer);
            }
        }

        public void Start()
        {
            this.listenerThread = new Thread(new ThreadStart(this.Listen));
            // The thread runs in the background so the endless loop does not keep the process
            // alive at exit.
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
