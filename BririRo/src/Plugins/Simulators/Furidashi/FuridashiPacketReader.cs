/*
 * Receives telemetry datagrams on a background thread bound to the configured UDP port on every
 * IPv4 interface. It checks each datagram and publishes the latest valid packet and the highest
 * rpm seen, under a lock, for other threads to read. A timer clears the packet when no valid
 * datagram has arrived for five seconds, so readers see null as "no data". Start launches the
 * thread. Stop closes the socket, which makes a blocked Receive throw so the loop returns.
 */
using BririRo.Common;
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace BririRo.Plugins.Simulators.Furidashi
{
    internal class FuridashiPacketReader
    {
        private const int TimeoutMs = 5000;

        private readonly int port;
        /// <summary>
        /// Created in the constructor, so the timeout countdown starts before Start is called. It
        /// fires first after TimeoutMs and then every TimeoutMs.
        /// </summary>
        private readonly Timer timer;
        /// <summary>
        /// Guards packet and maxRpm, which the listener thread writes and the timer and the getters
        /// read.
        /// </summary>
        private readonly object sync = new object();
        private Socket listener;
        private Thread listenerThread;
        private EndPoint remoteEP;
        private FuridashiPacket packet;
        /// <summary>
        /// Only ever grows within an instance. A new reader starts again from zero.
        /// </summary>
        private int maxRpm;
        public bool IsRunning { get; private set; }
        public FuridashiPacket Packet { get { lock (sync) return packet; } }
        public int MaxRpm { get { lock (sync) return maxRpm; } }

        public FuridashiPacketReader(int port)
        {
            this.port = port;
            timer = new Timer(timer_callback, null, TimeoutMs, TimeoutMs);
        }

        private void timer_callback(object state)
        {
            lock (sync)
            {
                packet = null;
            }
        }

        private void Listen()
        {
            remoteEP = new IPEndPoint(IPAddress.Any, port);
            listener = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
            try
            {
                listener.Bind(remoteEP);
            }
            catch (SocketException e)
            {
                // If the bind fails, for example because the port is already in use, the thread
                // ends after this log and IsRunning stays false.
                BaseLogger.LogMessage(LogLevel.Warn, $"Could not bind UDP port {port}: {e.Message}");
                return;
            }
            IsRunning = true;

            byte[] buffer = new byte[1024];
            while (true)
            {
                int available;
                try
                {
                    available = listener.Receive(buffer, 0, buffer.Length, SocketFlags.None);
                }
                catch (SocketException e)
                {
                    BaseLogger.LogMessage(LogLevel.Trace, $"UDP listener stopped: {e.Message}");
                    return;
                }
                catch (ObjectDisposedException)
                {
                    return;
                }
                BaseLogger.LogMessage(LogLevel.Trace, $"UDP packet received from {remoteEP} with {available} bytes");

                bool valid = false;
                // The length and the four ASCII signature bytes are checked before any decoding.
                if (available >= FuridashiPacket.Size &&
                    buffer[0x00] == 'D' && buffer[0x01] == 'T' && buffer[0x02] == 'R' && buffer[0x03] == 'F')
                {
                    try
                    {
                        FuridashiPacket p = new FuridashiPacket(buffer);
                        // A packet is accepted only when the game id is 11 and rpm is a
                        // non-negative number.
                        if (p.GameId == 11 &&
                            !float.IsNaN(p.Rpm) && p.Rpm >= 0.0f)
                        {
                            valid = true;
                            // Pushes the next timeout a full period away, so the packet is cleared
                            // only after five seconds with no valid datagram.
                            timer.Change(TimeoutMs, TimeoutMs);
                            lock (sync)
                            {
                                // Rpm is rounded up, so 6999.2 counts as 7000.
                                maxRpm = Math.Max(maxRpm, (int)Math.Ceiling(p.Rpm));
                                packet = p;
                            }
                        }
                        else
                        {
                            BaseLogger.LogMessage(LogLevel.Warn, $"Invalid data from {remoteEP}: game id {p.GameId}, rpm {p.Rpm}");
                        }
                    }
                    catch (ArgumentOutOfRangeException e)
                    {
                        BaseLogger.LogMessage(LogLevel.Warn, $"ArgumentOutOfRangeException: {e.Message}");
                    }
                }

                if (!valid)
                {
                    BaseLogger.LogMessage(LogLevel.Warn, $"UDP packet received from {remoteEP} was not valid");

                    StringBuilder sb = new StringBuilder();
                    // Logs at most the first 64 bytes as hex. For example, a 100-byte datagram
                    // logs 64 "[xx]" pairs and then "... (36 more bytes)".
                    int max = Math.Min(available, 64);
                    for (int i = 0; i < max; i++)
                        sb.AppendFormat("[{0:x2}]", buffer[i]);
                    if (available > max)
                        sb.Append($"... ({available - max} more bytes)");
                    BaseLogger.LogMessage(LogLevel.Trace, sb.ToString());
                }
            }
        }

        public void Start()
        {
            try
            {
                listenerThread = new Thread(Listen);
                // As a background thread, the listener does not keep the process alive.
                listenerThread.IsBackground = true;
                listenerThread.Start();
            }
            catch { }
        }

        public void Stop()
        {
            // Each step has its own try, so if one fails the rest still run. For example, calling
            // Stop before Start throws on the null fields, and that is swallowed here.
            try { listenerThread.Abort(); } catch { }
            try { listener.Close(); } catch { }
            try { ((IDisposable)listener).Dispose(); } catch { }
        }
    }
}
