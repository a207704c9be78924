using System;
using System.Collections.Concurrent;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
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
            this.port = port;
            this.packetSessionDatasize = Marshal.SizeOf(typeof(Tmd));
            this.data = new Data();
            this.timer = new Timer(timer_callback, null, 1000, 1000);
        }

        /// <summary>
        /// Starts true. The setter is private, so only this reader can clear it. It is cleared by
        /// each datagram and set again when a whole timer period (1 s) passes without one.
        /// </summary>
        public bool Reset { get; private set; } = true;

        private void timer_callback(Object state)
        {
            if (!dataHasBeenReceivedAtLeastOnce)
                Reset = true;
            dataHasBeenReceivedAtLeastOnce = false;
        }

        /// <summary>
        /// The newest values; all zeros until the first datagram.
        /// </summary>
        public Data Data => data;

        #region Listener stuff
        /// <summary>
        /// The game sends the Codemasters-style float packet (Tmd), from which the fields of Data
        /// are taken.
        /// </summary>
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
            while (true)
            {
                byte[] message = new byte[Math.Max(1024, packetSessionDatasize)];
                listener.ReceiveFrom(message, ref remoteEP);

                GCHandle handle = GCHandle.Alloc(message, GCHandleType.Pinned);
                Tmd packet = Marshal.PtrToStructure<Tmd>(handle.AddrOfPinnedObject());
                handle.Free();

                // A new Data each time, so a reader never sees fields from two datagrams.
                data = new Data
                {
                    LapTime = packet.CURRENT_LAP,
                    LapDistance = packet.LAP_DISTANCE,
                    Speedms = packet.SPEED,
                    ThrottlePosition = packet.THROTTLE,
                    BrakePosition = packet.BRAKE,
                    ClutchPosition = packet.CLUTCH,
                    Gear = packet.GEAR,
                    CurrentLap = packet.LAP_COUNTER,
                    RpmDiv10 = packet.RPM,
                    Position = packet.CAR_POSITION,
                    BrakesTemperatureCelsiusFL = packet.BRAKE_TEMPERATURE_FL,
                    BrakesTemperatureCelsiusFR = packet.BRAKE_TEMPERATURE_FR,
                    BrakesTemperatureCelsiusRL = packet.BRAKE_TEMPERATURE_RL,
                    BrakesTemperatureCelsiusRR = packet.BRAKE_TEMPERATURE_RR,
                    TotalNumberOfLapsInThisRace = packet.TOTAL_LAPS,
                    LastLapTime = packet.LAST_LAP_TIME,
                    MaxRpmDiv10 = packet.MAX_RPM
                };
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
