// Stands in for the client of SimHub's property server (SimHub.SimHubClient), which is not served
// here: a TCP client of the server's text protocol. It sends "subscribe <property>" lines and reads
// "Property <property> <type> <value>" lines, handing them on as "<name> <value>", where the name
// is the subscription's alias without its first two segments ("dcp.gd.SpeedKmh" gives "SpeedKmh").
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Text;

namespace SimHub
{
    public class SimHubClient : IDisposable
    {
        private TcpClient client;
        private StreamReader reader;
        private StreamWriter writer;
        private readonly Dictionary<string, string> aliases = new Dictionary<string, string>();

        public bool IsConnected { get; private set; }

        public bool Connect(string host, int port)
        {
            Disconnect();
            try
            {
                client = new TcpClient();
                client.Connect(host, port);
                NetworkStream stream = client.GetStream();
                reader = new StreamReader(stream, Encoding.UTF8);
                writer = new StreamWriter(stream, new UTF8Encoding(false)) { NewLine = "\r\n", AutoFlush = true };
                IsConnected = true;
            }
            catch (SocketException)
            {
                Disconnect();
            }
            return IsConnected;
        }

        public void Subscribe(string name, string alias)
        {
            aliases[name] = alias;
            Send("subscribe " + name);
        }

        /// <summary>
        /// The next property line as "&lt;name&gt; &lt;value&gt;"; null when nothing arrives within
        /// the wait, for other lines, and once the server has closed the connection.
        /// </summary>
        public string ReceiveMessage(int timeoutMs)
        {
            if (!IsConnected)
                return null;
            string line;
            try
            {
                client.ReceiveTimeout = timeoutMs;
                line = reader.ReadLine();
            }
            catch (IOException)
            {
                // A timeout leaves the connection open; a reset closes it.
                if (!client.Client.Poll(0, SelectMode.SelectError) && client.Connected)
                    return null;
                line = null;
            }
            if (line == null)
            {
                Disconnect();
                return null;
            }
            string[] parts = line.Split(new[] { ' ' }, 4);
            if (parts.Length < 4 || parts[0] != "Property")
                return null;
            string alias = aliases.TryGetValue(parts[1], out string known) ? known : parts[1];
            string[] segments = alias.Split(new[] { '.' }, 3);
            return (segments.Length == 3 ? segments[2] : alias) + " " + parts[3];
        }

        public void Disconnect()
        {
            if (IsConnected)
                Send("disconnect");
            IsConnected = false;
            reader?.Dispose();
            writer = null;
            reader = null;
            client?.Close();
            client = null;
        }

        public void Dispose()
        {
            Disconnect();
        }

        private void Send(string command)
        {
            try
            {
                writer?.WriteLine(command);
            }
            catch (IOException)
            {
                IsConnected = false;
            }
        }
    }
}
