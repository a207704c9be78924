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
        private StreamWriter writer;
        private readonly StringBuilder received = new StringBuilder();
        private readonly byte[] chunk = new byte[4096];
        private Decoder decoder;
        private readonly Dictionary<string, string> aliases = new Dictionary<string, string>();

        public bool IsConnected { get; private set; }

        public bool Connect(string host, int port)
        {
            Disconnect();
            try
            {
                client = new TcpClient();
                client.Connect(host, port);
                writer = new StreamWriter(client.GetStream(), new UTF8Encoding(false)) { NewLine = "\r\n", AutoFlush = true };
                decoder = Encoding.UTF8.GetDecoder();
                received.Clear();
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
        /// The next property line as "&lt;name&gt; &lt;value&gt;"; null when no whole line arrives
        /// within the wait (a part-line is kept for the next call), for other lines, and once the
        /// server has closed the connection.
        /// </summary>
        public string ReceiveMessage(int timeoutMs)
        {
            if (!IsConnected)
                return null;
            DateTime until = DateTime.UtcNow.AddMilliseconds(timeoutMs);
            string line;
            while ((line = TakeLine()) == null)
            {
                int wait = (int)(until - DateTime.UtcNow).TotalMilliseconds;
                if (wait <= 0 || !client.Client.Poll(wait * 1000, SelectMode.SelectRead))
                    return null;
                int read;
                try
                {
                    read = client.Client.Receive(chunk);
                }
                catch (SocketException)
                {
                    read = 0;
                }
                if (read == 0)
                {
                    Disconnect();
                    return null;
                }
                char[] chars = new char[decoder.GetCharCount(chunk, 0, read)];
                decoder.GetChars(chunk, 0, read, chars, 0);
                received.Append(chars);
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
            writer = null;
            client?.Close();
            client = null;
        }

        public void Dispose()
        {
            Disconnect();
        }

        private string TakeLine()
        {
            string text = received.ToString();
            int end = text.IndexOf('\n');
            if (end < 0)
                return null;
            received.Remove(0, end + 1);
            return text.Substring(0, end).TrimEnd('\r');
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
