/*
 * Listens for telemetry datagrams on a background thread and keeps the latest decoded Data for
 * callers on other threads. A once-per-second timer raises Reset again, so Reset reads false only
 * while non-empty datagrams keep arriving within each second.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace BririRo.Plugins.KartKraft
{
    /// <summary>
    /// Code that reads from the incoming UDP packets
    /// </summary>
    internal class UdpPacketReader
    {
        static IPEndPoint endPoint;
        static UdpClient socket;

        public bool Reset { get; private set; } = true;

        private Data data;

        private System.Threading.Timer timer;
        private Thread listenerThread;

        public UdpPacketReader(int port)
        {
            // The socket is static and created only once, so a port passed to any later instance
            // is not used.
            if (socket == null)
            {
                endPoint = new IPEndPoint(IPAddress.Any, port);
                socket = new UdpClient(endPoint);
            }
        }

        public void Start()
        {
            listenerThread = new Thread(new ThreadStart(this.Listen));
            timer = new System.Threading.Timer(timer_callback, null, 1000, 1000);
            listenerThread.Start();
        }

        public void Stop()
        {
            listenerThread.Abort();
            listenerThread = null;
        }

        public Data Data
        {
            get
            {
                return data;
            }
        }

        private void timer_callback(object state)
        {
            // Logs only when the state changed since the last tick; Reset is then raised so the
            // listener must lower it again before the next tick.
            if (cin != Reset)
            {
                cin = this.Reset;
                Console.WriteLine($"Reset {cin}");
            }
            this.Reset = true;
        }

        bool cin = true;

        private void Listen()
        {
            data = new Data();

            var tmp = new IPEndPoint(0, 0);

            while (true)
            {
                // Blocks until a datagram arrives; tmp is overwritten with the sender's endpoint.
                var array = socket.Receive(ref tmp);

                if (array.Length == 0)
                {
                    Console.WriteLine("arary len 0");
                    this.Reset = true;
                }
                else
                {
                    this.Reset = false;
                }

                Data updatedData = FlatBufferProcessor.Process(array);


                // A datagram that decodes to null leaves the last good Data in place.
                if (updatedData != null)
                {
                    data = updatedData;
                }
            }
        }

        
    }
}
